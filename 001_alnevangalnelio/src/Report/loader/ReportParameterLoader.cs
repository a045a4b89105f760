/*
 * Reads and writes one report parameter as an XML element, passing "Parameter" for a single item
 * and "Parameters" for the list to the base loader. Each field maps to a named value, and enum
 * fields are parsed with a fallback and written with ToString. The parameter's Value goes through
 * a session-bound DataHelper, which reads and writes it according to DataType.
 */
#region usings

using System.Linq;
using System.Text;

using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.report.enums;
using alnevan.galnelio.session;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.entity;

#endregion

namespace alnevan.galnelio.report.loader
{
    /// <summary>
    /// Loader class that (de)serializes a <see cref="ReportParameter" /> object to/from an <see cref="XElement" />
    /// </summary>
    public class ReportParameterLoader : LoaderBase<ReportParameter>
    {
        #region member-variable(s)
        /// <summary>
        /// Created from the session in the constructor; it decodes and encodes Value according to
        /// the parameter's data type.
        /// </summary>
        protected DataHelper _dataHelper;
        #endregion

        #region constructor(s)

        public ReportParameterLoader(SessionInstance session) : base(XName.Get("Parameter"), XName.Get("Parameters"), session)
        {
            _dataHelper = new DataHelper(session);
        }
        #endregion

        #region method(s)
        protected override void createFromXml(XElement parameterXml, ReportParameter reportParameter)
        {
            // DataType must be set before Value is read below, because GetDataFromXml is given
            // reportParameter.DataType to decide how to read the value.
            EntityAttributeDataType dataType = EnumHelper<EntityAttributeDataType>.Parse(parameterXml.GetString("DataType"), EntityAttributeDataType.Unknown);
            reportParameter.DataType = dataType;
            
            // to support older reports, this can be null for old reports
            EntityAttributeDataType executionDataType = EnumHelper<EntityAttributeDataType>.Parse(parameterXml.GetString("ExecutionDataType"), EntityAttributeDataType.Unknown);
            reportParameter.ExecutionDataType = executionDataType;

            reportParameter.Interactive = parameterXml.GetBool("Interactive");
            reportParameter.Name = parameterXml.GetString("Name");
            reportParameter.Label = parameterXml.GetString("Label");
            reportParameter.Value = _dataHelper.GetDataFromXml(reportParameter.DataType, parameterXml);
            reportParameter.LookupListName = parameterXml.GetString("LookupListName");
            reportParameter.LookupListDefinition = parameterXml.GetString("LookupListDefinition");
            reportParameter.EntityDefName = parameterXml.GetString("EntityDefName");
            reportParameter.QueryName = parameterXml.GetString("QueryName");
            // EntitySource and InputType pass their Default members as the fallback value.
            ParameterEntitySource entitySource = EnumHelper<ParameterEntitySource>.Parse(parameterXml.GetString("EntitySource"), ParameterEntitySource.Default);
            reportParameter.EntitySource = entitySource;

            ParameterInputType inputType = EnumHelper<ParameterInputType>.Parse(parameterXml.GetString("InputType"), ParameterInputType.Default);
            reportParameter.InputType = inputType;
        }

        /// <summary>
        /// Mirrors createFromXml with the same value names, so a written parameter reads back with
        /// the same fields. Enums and Interactive are written as ToString text.
        /// </summary>
        protected override void createXml(ReportParameter reportParameter, XElement reportParameterXml)
        {
            reportParameterXml.SetValue("DataType", reportParameter.DataType.ToString());
            reportParameterXml.SetValue("ExecutionDataType", reportParameter.ExecutionDataType.ToString());
            reportParameterXml.SetValue("Interactive", reportParameter.Interactive.ToString());
            reportParameterXml.SetValue("Name", reportParameter.Name);
            reportParameterXml.SetValue("Label", reportParameter.Label);
            // Value is written by the same DataType that createFromXml later uses to read it back,
            // so the two must stay in step.
            _dataHelper.SetXmlFromData(reportParameter.DataType, reportParameter.Value, reportParameterXml);
            reportParameterXml.SetValue("LookupListName", reportParameter.LookupListName);
            reportParameterXml.SetValue("LookupListDefinition", reportParameter.LookupListDefinition);
            reportParameterXml.SetValue("EntityDefName", reportParameter.EntityDefName);
            reportParameterXml.SetValue("QueryName", reportParameter.QueryName);
            reportParameterXml.SetValue("EntitySource", reportParameter.EntitySource.ToString());
            reportParameterXml.SetValue("InputType", reportParameter.InputType.ToString());
        }
        #endregion
    }
}
