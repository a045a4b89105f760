/*
 * Reads and writes trees of Conditional objects as XML. The element name carries the conditional's
 * type: And, Or, Parentheses and NotIsNullOrEmpty nodes recurse into their child elements, Hub
 * nodes carry an embedded condition built through ConditionFactory, and every other type holds a
 * Target plus one operator child whose element name is the operator and whose text is the value.
 * Host and platform scripts sit in their own child elements and go through one
 * ScriptSettingsLoader shared by all instances. CreateListFromXml and CreateXmlFromList apply the
 * same mapping to every child of a parent element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;
using alnevan.galnelio.entity;
using alnevan.galnelio.script;
using alnevan.galnelio.utility;
using alnevan.galnelio.script.loader;

namespace alnevan.galnelio.condition.loader
{
    public class ConditionalLoader
    {
        /// <summary>
        /// Static, so one script loader is created once by the static constructor and reused by
        /// every ConditionalLoader.
        /// </summary>
        private static ScriptSettingsLoader _scriptSettingsLoader = null;

        static ConditionalLoader()
        {
            _scriptSettingsLoader = new ScriptSettingsLoader();
        }

        public Conditional CreateFromXml(XElement conditionalXml)
        {
            Conditional conditional = new Conditional();
            conditional.Type = EnumHelper<ConditionalType>.Parse(conditionalXml.Name.LocalName, ConditionalType.Attribute);
            conditional.Name = conditionalXml.GetString("Name");
            conditional.ComparisonType = EnumHelper<ComparisonType>.Parse(conditionalXml.GetString("ComparisonType"), ComparisonType.Default);
            conditional.DateType = EnumHelper<DateType>.Parse(conditionalXml.GetString("DateType"), DateType.Default);
            conditional.DateOffsetType = EnumHelper<DateOffsetType>.Parse(conditionalXml.GetString("DateOffsetType"), DateOffsetType.Default);
            conditional.FilterName = conditionalXml.GetString("FilterName");

            // And, Or, Parentheses and NotIsNullOrEmpty groups hold one nested conditional per child
            // element, read recursively.
            if (conditional.Type == ConditionalType.And || conditional.Type == ConditionalType.Or || conditional.Type == ConditionalType.Parentheses || conditional.Type == ConditionalType.NotIsNullOrEmpty)
            {
                foreach (XElement compareXml in conditionalXml.Elements())
                {
                    conditional.Conditionals.Add(CreateFromXml(compareXml));
                }
            }
            else if (conditional.Type == ConditionalType.Hub)
            {
                // The element's inner content is read as a property collection and handed to
                // ConditionFactory; CreateXml writes the condition's Definition back as a child
                // element.
                string propertyXml = conditionalXml.GetInnerContent();
                conditional.HubCondition = ConditionFactory.CreateCondition(PropertyCollection.Parse(propertyXml));
            }
            else
            {
                conditional.Target = conditionalXml.GetString("Target");

                // Conditionals of this kind need at least one child element, since First() throws
                // InvalidOperationException when there is none.
                XElement operatorXml = conditionalXml.Elements().First();
                // Only one leading script element is skipped; CreateXml writes the operator before
                // both scripts, so its own output takes the first child.
                if (operatorXml.Name == "HostScript" || operatorXml.Name == "PlatformScript") { operatorXml = conditionalXml.Elements().Skip(1).FirstOrDefault(); }

                if (operatorXml != null)
                {
                    conditional.Operator = EnumHelper<OperatorType>.Parse(operatorXml.Name.LocalName, OperatorType.Equals);
                    conditional.Parameter = operatorXml.GetString("Parameter", string.Empty);
                    // Value is set only for non-empty text and is decoded to undo the XmlEncode in
                    // CreateXml.
                    if (!string.IsNullOrEmpty(operatorXml.Value)) { conditional.Value = operatorXml.Value.XmlDecode(); }
                }
            }

            // DataType is read for every type, while CreateXml writes it only in the
            // target-and-operator branch.
            conditional.DataType = conditionalXml.GetEnum <EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);


            conditional.HostScript = _scriptSettingsLoader.CreateFromParentXml(conditionalXml, "HostScript", true);
            conditional.PlatformScript = _scriptSettingsLoader.CreateFromParentXml(conditionalXml, "PlatformScript", true);

            return conditional;
        }

        public XElement CreateXml(Conditional conditional)
        {
            XElement conditionalXml = new XElement(conditional.Type.ToString());

            conditionalXml.SetValue("Name", conditional.Name);
            conditionalXml.SetValue("ComparisonType", conditional.ComparisonType);
            conditionalXml.SetValue("DateType", conditional.DateType);
            conditionalXml.SetValue("DateOffsetType", conditional.DateOffsetType);
            conditionalXml.SetValue("FilterName", conditional.FilterName);

            if (conditional.Type == ConditionalType.And || conditional.Type == ConditionalType.Or || conditional.Type == ConditionalType.Parentheses || conditional.Type == ConditionalType.NotIsNullOrEmpty)
            {
                foreach (Conditional compare in conditional.Conditionals)
                {
                    conditionalXml.Add(CreateXml(compare));
                }
            }
            else if (conditional.Type == ConditionalType.Hub && conditional.HubCondition != null)
            {
                // XElement.Parse throws XmlException if Definition is not well-formed XML. A Hub
                // conditional whose HubCondition is null falls to the branch below and is written
                // with Target and an operator like an attribute conditional.
                var conditionXml = XElement.Parse(conditional.HubCondition.Definition);
                conditionalXml.Add(conditionXml);
            }
            else
            {
                conditionalXml.SetValue("Target", conditional.Target);

                XElement operatorXml = new XElement(conditional.Operator.ToString());
                operatorXml.SetValue("Parameter", conditional.Parameter);
                // Text is written only when Value is non-empty and differs from Parameter; with
                // Parameter "x" and Value "x" the element has no text, and reading it back leaves
                // Value as a new Conditional holds it.
                if (!string.IsNullOrEmpty(conditional.Value) && conditional.Parameter != conditional.Value) { operatorXml.Value = conditional.Value.XmlEncode(); }
                conditionalXml.Add(operatorXml);

                conditionalXml.SetValue("DataType", conditional.DataType, EntityAttributeDataType.Default);
            }


            _scriptSettingsLoader.CreateInParentXml(conditionalXml, "HostScript", conditional.HostScript);
            _scriptSettingsLoader.CreateInParentXml(conditionalXml, "PlatformScript", conditional.PlatformScript);

            return conditionalXml;
        }

        public List<Conditional> CreateListFromXml(XElement parentXml, bool returnNullIfEmpty = false)
        {
            // With returnNullIfEmpty, a parent with no child elements gives null instead of an
            // empty list; every child element is read as a conditional.
            if (returnNullIfEmpty && !parentXml.Elements().Any()) { return null; }
            return parentXml.Elements().Select(c => CreateFromXml(c)).ToList();
        }

        public XElement CreateXmlFromList(IEnumerable<Conditional> conditionals, XName parentElementName)
        {
            XElement parentXml = new XElement(parentElementName);
            foreach (Conditional conditional in conditionals) { parentXml.Add(CreateXml(conditional)); }
            return parentXml;
        }
    }
}
