using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
  /// <summary>
  /// Loader for ReportableColumn; reads and writes one "Column" element per column, grouped under a
  /// "Columns" element.
  /// </summary>
  public class ReportableColumnLoader : LoaderBase<ReportableColumn>
  {
    #region Constructor

    /// <summary>
    /// Creates a new instance of <see cref="ReportableColumnLoader" /> for building
    /// a <see cref="ReportableColumn" /> using the specified session.
    /// </summary>
    /// <param name="session">
    /// The <see cref="SessionInstance" /> to use for key preparation.
    /// </param>
    public ReportableColumnLoader(SessionInstance session)
      : base(Xml.Column, Xml.Columns, session)
    {
      // Kept so the column loader has the same session the base was built with.
      Session = session;
    }

    #endregion

    #region Internal methods

    /// <summary>
    /// Create a data from the Xml.
    /// </summary>
    /// <param name="columnXml">The <see cref="XElement"/> instance.</param>
    /// <param name="column">The <see cref="ReportableColumn" /> instance to load.</param>
    protected override void createFromXml(XElement columnXml, ReportableColumn column)
    {
      // Load the base attributes.
      column.DataSourceField = columnXml.GetString(Xml.DataSourceField);
      // String fields come back as whatever GetString yields when the value is absent; only the
      // bool and enum fields below carry explicit defaults.
      column.DataViewColumnRef = columnXml.GetString(Xml.DataViewColumnRef);
      column.HeaderLabel = columnXml.GetString(Xml.HeaderLabel);
      column.EntityName = columnXml.GetString(Xml.EntityName);
      // Both flags default to false on read and pass false as the default on write, so a false
      // flag read back stays false.
      column.IncludeHasEntities = columnXml.GetBool(Xml.IncludeHasEntities, false);
      column.UseFormat = columnXml.GetBool(Xml.UseFormat, false);

      // A missing DataType reads back as EntityAttributeDataType.Default.
      column.DataType = columnXml.GetEnum<EntityAttributeDataType>(Xml.DataType, EntityAttributeDataType.Default);
    }

    /// <summary>
    /// Create a XML representation from the data.
    /// </summary>
    /// <param name="column">The <see cref="ReportableColumn" /> instance to load the XML from.</param>
    /// <param name="columnXml">The <see cref="XElement" /> instance to load the rest of the data from.</param>
    protected override void createXml(ReportableColumn column, XElement columnXml)
    {
      columnXml.SetValue(Xml.DataSourceField, column.DataSourceField);
      columnXml.SetValue(Xml.DataViewColumnRef, column.DataViewColumnRef);
      columnXml.SetValue(Xml.HeaderLabel, column.HeaderLabel);
      columnXml.SetValue(Xml.EntityName, column.EntityName);
      // DataType is always written by name, even when it is Default, unlike the two flags below.
      columnXml.SetValue(Xml.DataType, column.DataType.ToString());
      // The false argument matches the read default in createFromXml; keep the two in step or
      // round-tripping changes the flag.
      columnXml.SetValue(Xml.IncludeHasEntities, column.IncludeHasEntities, false);
      columnXml.SetValue(Xml.UseFormat, column.UseFormat, false);
    }

    #endregion

    #region Xml

    /// <summary>
    /// Relevant Xml constants for the <see cref="ReportableColumnLoader"/> class.
    /// </summary>
    public static class Xml
    {
      /// <summary>
      /// "Columns".
      /// </summary>
      public const string Columns = "Columns";
      /// <summary>
      /// "Column".
      /// </summary>
      public const string Column = "Column";
      /// <summary>
      /// "DataSourceField".
      /// </summary>
      public const string DataSourceField = "DataSourceField";
      /// <summary>
      /// "DataViewColumnRef".
      /// </summary>
      public const string DataViewColumnRef = "DataViewColumnRef";
      /// <summary>
      /// "HeaderLabel".
      /// </summary>
      public const string HeaderLabel = "HeaderLabel";
      /// <summary>
      /// "EntityName".
      /// </summary>
      public const string EntityName = "EntityName";
      /// <summary>
      /// "IncludeHasEntities".
      /// </summary>
      public const string IncludeHasEntities = "IncludeHasEntities";
      /// <summary>
      /// "UseFormat".
      /// </summary>
      public const string UseFormat = "UseFormat";
      /// <summary>
      /// "DataType".
      /// </summary>
      public const string DataType = "DataType";
    }

    #endregion
  }
}
