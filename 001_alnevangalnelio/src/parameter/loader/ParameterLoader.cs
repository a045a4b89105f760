/*
 * Maps one Parameter to and from an XML element, covering its name, value, data type, path and an
 * optional When list of conditions handled by ConditionalLoader. A DateTime-typed parameter
 * carries its value twice, as the string in Value and as a parsed copy in ValueDateTime. On write,
 * only the typed copy is used for it.
 */
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System;
using System.Xml.Linq;

namespace alnevan.galnelio.parameter.loader
{
    public class ParameterLoader : LoaderBase<Parameter>
    {
        public ParameterLoader() : base("Parameter", "Parameters")
        { }

        public ParameterLoader(SessionInstance session) : base("Parameter", "Parameters", session)
        { }

        protected override void createFromXml(XElement parameterXml, Parameter parameter)
        {
            parameter.Name = parameterXml.GetString("Name");
            parameter.Value = parameterXml.GetString("Value");
            // A missing DataType is read as String.
            parameter.DataType = parameterXml.GetEnum<EntityAttributeDataType>("DataType", EntityAttributeDataType.String);
            parameter.Path = parameterXml.GetString("Path");

            // if this is a datetime parameter, cache a datetime typed object for use later
            if (parameter.DataType == EntityAttributeDataType.DateTime)
            {
                // DateTime.MinValue is passed as the fallback, and createXml treats that value as
                // having nothing to write.
                DateTime dateTimeValue = parameterXml.GetDateTime("Value", DateTime.MinValue);
                parameter.ValueDateTime = dateTimeValue;
            }

            XElement whenXml = parameterXml.Element("When");
            if (whenXml != null)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                // Replaces the list outright, so an element without When leaves the parameter's
                // existing list as it was.
                parameter.When = conditionalLoader.CreateListFromXml(whenXml, false);
            }
        }

        protected override void createXml(Parameter parameter, XElement parameterXml)
        {
            parameterXml.SetValue("Name", parameter.Name);
            parameterXml.SetValue("DataType", parameter.DataType, EntityAttributeDataType.Default);

            // if this is a datetime parameter, use the typed datetime object to build the xml value
            if (parameter.DataType == EntityAttributeDataType.DateTime)
            {
                // A DateTime parameter whose typed value is MinValue writes no Value, and its
                // string Value is never written. The "s" format gives the culture-independent
                // sortable form yyyy-MM-ddTHH:mm:ss.
                if (parameter.ValueDateTime != DateTime.MinValue)
                {
                    DateTime val = parameter.ValueDateTime;
                    parameterXml.SetValue("Value", val.ToString("s")); // ISO format
                }
            }
            else
            {
                parameterXml.SetValue("Value", parameter.Value);
            }

            parameterXml.SetValue("Path", parameter.Path);

            // An empty When list writes no When element.
            if (parameter.When != null && parameter.When.Count > 0)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                parameterXml.Add(conditionalLoader.CreateXmlFromList(parameter.When, "When"));
            }
        }

    }
}
