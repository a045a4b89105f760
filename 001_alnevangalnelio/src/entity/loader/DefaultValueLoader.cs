/*
 * Converts the default values of entity attributes between XML and DefaultValueBase subclasses.
 * Reading looks under a wrapper element for one child per kind, in this order: config entity,
 * entity, boolean, integer, date, text, currency, number. It takes the first child found, then
 * attaches an optional condition and the CultureCode. Writing branches first on IsConfig and then
 * on DataType, and builds a DefaultValue element holding the matching child. It then adds the
 * CultureCode and any condition. Entity defaults either embed an entity set or carry an entity
 * definition name and a key.
 */
using System;
using System.Xml.Linq;
using alnevan.galnelio.entity.data.defaultvalue;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.loader;
using alnevan.galnelio.property;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class DefaultValueLoader
    {
        public DefaultValueBase CreateFromXml(XElement defaultValueXml)
        {
            DefaultValueBase result = null;

            // Each later branch runs only while result is still null, so when several kind
            // elements are present the earliest in this chain wins; for example, a wrapper holding
            // both DefaultText and DefaultNumber yields a DefaultText.
            XElement defaultConfigEntityXml = defaultValueXml.Element((XName)"DefaultConfigEntity");
            if (defaultConfigEntityXml != null)
            {
                result = createDefaultConfigEntityFromXml(defaultConfigEntityXml);
            }

            if (result == null)
            {
                XElement defaultEntityXml = defaultValueXml.Element((XName)"DefaultEntity");
                if (defaultEntityXml != null)
                {
                    result = createDefaultEntityFromXml(defaultEntityXml);
                }
            }

            if (result == null)
            {
                XElement defaultBooleanXml = defaultValueXml.Element((XName)"DefaultBoolean");
                if (defaultBooleanXml != null)
                {
                    result = createDefaultBooleanFromXml(defaultBooleanXml);
                }
            }

            if (result == null)
            {
                XElement integerBooleanXml = defaultValueXml.Element((XName)"DefaultInteger");
                if (integerBooleanXml != null)
                {
                    result = createDefaultIntegerFromXml(integerBooleanXml);
                }
            }
            if (result == null)
            {
                XElement defaultDateXml = defaultValueXml.Element((XName)"DefaultDate");
                if (defaultDateXml != null)
                {
                    result = createDefaultDateFromXml(defaultDateXml);
                }
            }
            if (result == null)
            {
                XElement defaultTextXml = defaultValueXml.Element((XName)"DefaultText");
                if (defaultTextXml != null)
                {
                    result = createDefaultTextFromXml(defaultTextXml);
                }
            }
            if (result == null)
            {
                XElement defaultCurrencyXml = defaultValueXml.Element((XName)"DefaultCurrency");
                if (defaultCurrencyXml != null)
                {
                    result = createDefaultCurrencyFromXML(defaultCurrencyXml);
                }
            }
            if (result == null)
            {
                XElement defaultNumberXml = defaultValueXml.Element((XName)"DefaultNumber");
                if (defaultNumberXml != null)
                {
                    result = createDefaultNumberFromXml(defaultNumberXml);
                }
            }

            // The condition is looked up under DefaultValue.Condition and wrapped as a
            // ConditionCollection over a property collection named Condition.
            XElement conditionXml = defaultValueXml.Element((XName)"DefaultValue.Condition");
            if (conditionXml != null)
            {
                PropertyCollection condition = new PropertyCollection(conditionXml, "Condition");
                result.Condition = new ConditionCollection(condition);
            }

            // If there is no recognized kind element and no condition element, execution reaches
            // this point and throws NotImplementedException.
            if (result == null)
            {
                throw new NotImplementedException();
            }

            // CultureCode is read for every kind, after the kind-specific object is built.
            result.CultureCode = defaultValueXml.GetString((XName)"CultureCode");

            return result;
        }

        /// <summary>
        /// Holds the name of the Type attribute used by both the config-entity writer and the text
        /// writer.
        /// </summary>
        public class Xml
        {
            public const string Type = "Type";
        }

        private DefaultValueBase createDefaultConfigEntityFromXml(XElement defaultConfigEntityXml)
        {
            var returnValue = new DefaultConfigEntity();

            returnValue.EntityDef = defaultConfigEntityXml.GetString("EntityDef");
            returnValue.Path = defaultConfigEntityXml.GetString("Path");
            // Type is read with DefaultValueType.Default as the fallback value.
            returnValue.Type = defaultConfigEntityXml.GetEnum<DefaultValueType>("Type", DefaultValueType.Default);

            return returnValue;
        }

        private DefaultValueBase createDefaultEntityFromXml(XElement defaultEntityXml)
        {
            // An EntitySet child takes priority. When it is present, the default holds that entity
            // set, with an empty string as the second constructor argument, and any EntityDef or
            // Key children are ignored.
            EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
            EntitySetLoader entitySetXmlLoader = new EntitySetLoader(null);
            XElement entitySetElement = defaultEntityXml.Element((XName)"EntitySet");
            String text = defaultEntityXml.GetString((XName)"Text");

            if (entitySetElement != null)
            {
                return new DefaultEntity(entitySetXmlLoader.CreateFromXml(entitySetElement), "")
                {
                    DataType = EntityAttributeDataType.Entity,
                    Text = text,
                };
            }
            else
            {
                // Without an entity set the key is optional and stays null when no Key element
                // exists; the entity definition name comes from the EntityDef value.
                XElement keyXml = defaultEntityXml.Element((XName)"Key");
                EntityKey key = null;
                if (keyXml != null)
                {
                    key = entityKeyLoader.CreateFromXml(keyXml);
                }
                String entityDef = defaultEntityXml.GetString((XName)"EntityDef");

                return new DefaultEntity(text, entityDef, key)
                {
                    DataType = EntityAttributeDataType.Entity
                };
            }
        }

        private DefaultValueBase createDefaultTextFromXml(XElement defaultTextXml)
        {
            // Type falls back to DefaultValueType.Default, the same value the writer passes to
            // SetValue as its default.
            DefaultValueType type = defaultTextXml.GetEnum((XName)"Type", DefaultValueType.Default);
            String text = defaultTextXml.GetString((XName)"Text");
            String tokenized = defaultTextXml.GetString((XName)"Tokenized");
            // TokenizeOnDefault reads false when absent, which matches the writer, since it emits
            // the attribute only when it is true.
            Boolean tokenizeOnDefault = defaultTextXml.GetBool((XName)"TokenizeOnDefault", false);

            return new DefaultText(text, tokenized, type, tokenizeOnDefault);
        }

        private DefaultValueBase createDefaultDateFromXml(XElement defaultDateXml)
        {
            Boolean isRelativeDate = defaultDateXml.GetBool((XName)"IsRelativeDate");
            // OffsetEnum is read as a raw string and handed to DefaultDate along with the other
            // three values.
            String offSetEnum = defaultDateXml.GetString((XName)"OffsetEnum");
            Int32 offsetValue = defaultDateXml.GetInt((XName)"OffsetValue");
            String absoluteDate = defaultDateXml.GetString((XName)"AbsoluteDate");

            return new DefaultDate(isRelativeDate, offSetEnum, offsetValue, absoluteDate);
        }

        private DefaultValueBase createDefaultIntegerFromXml(XElement defaultIntegerXml)
        {
            // The integer is nullable, and the writer stores a null integer as an empty Value
            // attribute.
            Int64? integer = defaultIntegerXml.GetLong((XName)"Value");

            return new DefaultInteger(integer);
        }

        private DefaultValueBase createDefaultNumberFromXml(XElement defaultNumberXml)
        {
            // Number and currency defaults both read a decimal from Value, and each has its own
            // writer that puts the decimal back as a Value attribute.
            Decimal number = defaultNumberXml.GetDecimal((XName)"Value");

            return new DefaultNumber(number);
        }

        private DefaultValueBase createDefaultCurrencyFromXML(XElement defaultCurrencyXml)
        {
            Decimal amount = defaultCurrencyXml.GetDecimal((XName)"Value");

            return new DefaultCurrency(amount);
        }

        private DefaultValueBase createDefaultBooleanFromXml(XElement defaultBooleanXml)
        {
            // A boolean default reads Value as a flag, and its writer emits the flag as a Value
            // attribute.
            Boolean boolean = defaultBooleanXml.GetBool((XName)"Value");

            return new DefaultBoolean(boolean);
        }

        public XElement CreateXml(DefaultValueBase defaultValue)
        {
            XElement result = null;

            // The config check comes first because a config default is written the same way
            // whatever its DataType. Other defaults are cast to the subclass that matches their
            // DataType, so a DataType that disagrees with the runtime type makes the cast throw
            // InvalidCastException.
            if (defaultValue.IsConfig())
            {
                result = createXml((DefaultConfigEntity)defaultValue);
            }
            else
            {
                switch (defaultValue.DataType)
                {
                    case EntityAttributeDataType.Date:
                        result = createXml((DefaultDate)defaultValue);
                        break;
                    case EntityAttributeDataType.Text:
                        result = createXml((DefaultText)defaultValue);
                        break;
                    case EntityAttributeDataType.Entity:
                        result = createXml((DefaultEntity)defaultValue);
                        break;
                    case EntityAttributeDataType.Boolean:
                        result = createXml((DefaultBoolean)defaultValue);
                        break;
                    case EntityAttributeDataType.Integer:
                        result = createXml((DefaultInteger)defaultValue);
                        break;
                    case EntityAttributeDataType.Number:
                        result = createXml((DefaultNumber)defaultValue);
                        break;
                    case EntityAttributeDataType.Currency:
                        result = createXml((DefaultCurrency)defaultValue);
                        break;
                    // Any other data type throws NotImplementedException.
                    default:
                        throw new NotImplementedException();
                }
            }

            // CultureCode is set on the outer DefaultValue element, not on the kind-specific
            // child.
            result.SetValue((XName)"CultureCode", defaultValue.CultureCode, null);

            if (defaultValue.Condition != null)
            {
                // The condition's property collection is serialized by its own CreateXml, which is
                // passed the name DefaultValue, and the element it returns is appended to the
                // outer element.
                XElement conditionXml = defaultValue.Condition.Properties.CreateXml("DefaultValue");
                result.Add(conditionXml);
            }

            return result;
        }

        private XElement createXml(DefaultConfigEntity defaultConfigEntity)
        {
            // Each writer returns an outer DefaultValue element holding one child named after the
            // kind, which is the shape CreateFromXml looks for.
            XElement defaultValue = new XElement((XName)"DefaultValue");
            XElement defaultConfigEntityXml = new XElement((XName)"DefaultConfigEntity");
            defaultValue.Add(defaultConfigEntityXml);

            // The XAttribute constructor rejects a null value, so EntityDef and Path must both be
            // set before a config default is written.
            defaultConfigEntityXml.Add(new XAttribute((XName)"EntityDef", defaultConfigEntity.EntityDef));
            defaultConfigEntityXml.Add(new XAttribute((XName)"Path", defaultConfigEntity.Path));

            defaultConfigEntityXml.SetValue((XName)Xml.Type, defaultConfigEntity.Type, DefaultValueType.Default);

            return defaultValue;
        }

        private XElement createXml(DefaultDate defaultDate)
        {
            XElement defaultValue = new XElement((XName)"DefaultValue");
            XElement defaultDateXml = new XElement((XName)"DefaultDate");
            defaultValue.Add(defaultDateXml);

            // IsRelativeDate, OffsetEnum and OffsetValue are always written with ToString, under
            // the same attribute names the reader looks up.
            defaultDateXml.Add(new XAttribute((XName)"IsRelativeDate", defaultDate.IsRelativeDate.ToString()));
            defaultDateXml.Add(new XAttribute((XName)"OffsetEnum", defaultDate.OffSetEnum.ToString()));
            defaultDateXml.Add(new XAttribute((XName)"OffsetValue", defaultDate.OffsetValue.ToString()));
            // A missing absolute date is written as an empty attribute, so an AbsoluteDate
            // attribute is always present; a set value is written with ToString.
            defaultDateXml.Add(!defaultDate.AbsoluteDate.HasValue ? 
                new XAttribute((XName)"AbsoluteDate", string.Empty) : 
                new XAttribute((XName)"AbsoluteDate", defaultDate.AbsoluteDate.Value.ToString()));

            return defaultValue;
        }

        private XElement createXml(DefaultText defaultText)
        {
            XElement defaultValue = new XElement((XName)"DefaultValue");
            XElement defaultTextXml = new XElement((XName)"DefaultText");

            // Text and Tokenized are written only when non-empty, and TokenizeOnDefault only when
            // true, so a missing attribute means empty text or false.
            if (!String.IsNullOrEmpty(defaultText.Text))
            {
                defaultTextXml.Add(new XAttribute((XName)"Text", defaultText.Text));
            }

            if (defaultText.TokenizeOnDefault)
            {
                defaultTextXml.Add(new XAttribute((XName)"TokenizeOnDefault", defaultText.TokenizeOnDefault));
            }
            defaultTextXml.SetValue((XName)Xml.Type, defaultText.Type, DefaultValueType.Default);

            if (!String.IsNullOrEmpty(defaultText.Tokenized))
            {
                defaultTextXml.Add(new XAttribute((XName)"Tokenized", defaultText.Tokenized));
            }

            defaultValue.Add(defaultTextXml);
            return defaultValue;
        }

        private static XElement createXml(DefaultBoolean defaultBoolean)
        {
            XElement defaultValue = new XElement((XName)"DefaultValue");
            XElement defaultTextXml = new XElement((XName)"DefaultBoolean");
            defaultTextXml.Add(new XAttribute((XName)"Value", defaultBoolean.Boolean));
            defaultValue.Add(defaultTextXml);
            return defaultValue;
        }

        private static XElement createXml(DefaultInteger defaultBoolean)
        {
            XElement defaultValue = new XElement((XName)"DefaultValue");
            XElement defaultTextXml = new XElement((XName)"DefaultInteger");
            // Casting to object turns a null nullable integer into a null reference, which ??
            // replaces with an empty string, giving an empty Value; a value of 42 is written as
            // 42.
            defaultTextXml.Add(new XAttribute((XName)"Value", (object)defaultBoolean.Integer ?? string.Empty));
            defaultValue.Add(defaultTextXml);
            return defaultValue;
        }

        private static XElement createXml(DefaultNumber defaultNumber) 
        {
            XElement defaultValue = new XElement((XName)"DefaultValue");
            defaultValue.Add(new XElement((XName)"DefaultNumber", new XAttribute((XName)"Value", defaultNumber.Number)));
            return defaultValue;
        }

        private static XElement createXml(DefaultCurrency defaultCurrency)
        {
            XElement defaultValue = new XElement((XName)"DefaultValue");
            XElement defaultTextXml = new XElement((XName)"DefaultCurrency");
            defaultTextXml.Add(new XAttribute((XName)"Value", defaultCurrency.Amount));
            defaultValue.Add(defaultTextXml);
            return defaultValue;
        }

        private XElement createXml(DefaultEntity defaultEntity)
        {
            XElement defaultValue = new XElement((XName)"DefaultValue");
            XElement defaultEntityXml = new XElement((XName)"DefaultEntity");

            // Text is added whenever it is not null, so an empty string is still written, unlike
            // in the text writer.
            if (defaultEntity.Text != null)
            {
                defaultEntityXml.Add(new XAttribute((XName)"Text", defaultEntity.Text));
            }
            // As in reading, an entity set rules out the EntityDef and Key output; otherwise each
            // of those is written only when it is set.
            if (defaultEntity.Entities != null)
            {
                EntitySetLoader entitySetXmlLoader = new EntitySetLoader(null);
                XElement entitySetX = entitySetXmlLoader.CreateXml(defaultEntity.Entities);
                // new XElement(entitySetX) adds a copy of the generated element.
                defaultEntityXml.Add(new XElement(entitySetX));
            }
            else
            {
                if (!string.IsNullOrEmpty(defaultEntity.EntityDef))
                {
                    defaultEntityXml.Add(new XAttribute((XName)"EntityDef", defaultEntity.EntityDef));
                }
                if (defaultEntity.Key != null)
                {
                    EntityKeyLoader entityKeyLoader = new EntityKeyLoader();
                    defaultEntityXml.Add(entityKeyLoader.CreateXml(defaultEntity.Key));
                }
            }

            defaultValue.Add(defaultEntityXml);
            return defaultValue;
        }
    }
}
