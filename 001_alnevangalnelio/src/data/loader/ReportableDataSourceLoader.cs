using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.appList;
using alnevan.galnelio.appresource;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.data.loader
{
  /// <summary>
  /// Loader for <see cref="ReportableDataSource" />.
  /// </summary>
  public class ReportableDataSourceLoader : AppResourceLoaderBase<ReportableDataSource>
  {
    #region Constructor

    /// <summary>
    /// Creates a new instance of <see cref="ReportableDataSourceLoader" /> for
    /// building a <see cref="ReportableDataSource" /> without a session.
    /// </summary>
    public ReportableDataSourceLoader()
      : this(null)
    {
    }

    /// <summary>
    /// Creates a new instance of <see cref="ReportableDataSourceLoader" /> for building
    /// a <see cref="ReportableDataSource" /> using the specified session.
    /// </summary>
    /// <param name="session">
    /// The <see cref="SessionInstance" /> to use for key preparation.
    /// </param>
    public ReportableDataSourceLoader(SessionInstance session)
      : base("ReportableDataSource", "ReportableDataSources", session)
    {
      // Kept so the nested criteria and column loaders below get the same session.
      Session = session;
    }

    #endregion

    #region internal methods

    /// <summary>
    /// Create the <see cref="ReportableDataSource" /> instance from the
    /// <see cref="XElement" />.
    /// </summary>
    /// <param name="reportableDataSourceXml">The <see cref="XElement"/> instance.</param>
    /// <param name="reportableDataSource">The <see cref="ReportableDataSource" />
    /// instance to load.</param>
    protected override void createFromXml(XElement reportableDataSourceXml, ReportableDataSource reportableDataSource)
    {
      // Load the base attributes.
      base.createFromXml(reportableDataSourceXml, reportableDataSource);

      // Load the report attributes.
      reportableDataSource.ReportLabel = reportableDataSourceXml.GetString("ReportLabel");
      reportableDataSource.DataViewDefinition = reportableDataSourceXml.GetString("DataViewDefinition");
      reportableDataSource.ReportTitle = reportableDataSourceXml.GetString("ReportTitle");
      reportableDataSource.AppName = reportableDataSourceXml.GetString("AppName");
      reportableDataSource.Keyword = reportableDataSourceXml.GetString("Keyword");
      // Partition is written with 0L as its default, so the read side has to treat an absent value
      // the same way.
      reportableDataSource.Partition = reportableDataSourceXml.GetLong("Partition");
      // The "MainEntiyDef" name is part of the stored format and is used identically on write;
      // renaming it on one side only breaks reloading.
      reportableDataSource.MainEntiyDef = reportableDataSourceXml.GetString("MainEntiyDef");
      reportableDataSource.ListName = reportableDataSourceXml.GetString("ListName");
      reportableDataSource.ListType = reportableDataSourceXml.GetEnum<AppListType>("ListType", AppListType.Default);
      var dataSourceSchema = reportableDataSourceXml.GetString("DataSourceSchema");
      // The schema is stored XML-encoded; a missing value decodes as an empty string rather than
      // null.
      reportableDataSource.DataSourceSchema = StringHelper.XmlDecode(dataSourceSchema ?? string.Empty);

      // Descendants searches the whole subtree and takes the first match, so a "DataSource"
      // element nested deeper is picked up when no direct child exists.
      var dataSourceXml = reportableDataSourceXml.Descendants("DataSource").FirstOrDefault();
      if (dataSourceXml != null)
      {
        var loader = new DataSourceLoader();
        reportableDataSource.DataSource = loader.CreateFromXml(dataSourceXml);
      }

      // The same first-descendant rule applies to "Criteria".
      var criteriaXml = reportableDataSourceXml.Descendants("Criteria").FirstOrDefault();
      if (criteriaXml != null)
      {
        var loader = new DataSourceCriteriaLoader(Session);
        reportableDataSource.Criteria = loader.CreateFromXml(criteriaXml);
      }

      // A "Columns" element anywhere in the subtree is taken, and Columns stays unset when none is
      // present.
      var columnsXml = reportableDataSourceXml.Descendants("Columns").FirstOrDefault();
      if (columnsXml != null)
      {
        var loader = new ReportableColumnLoader(Session);
        reportableDataSource.Columns = loader.CreateListFromXml(columnsXml);
      }
    }

    /// <summary>
    /// Create the <see cref="XElement" /> instance from this
    /// <see cref="ReportableDataSource" />.
    /// </summary>
    /// <param name="reportableDataSource">The <see cref="ReportableDataSource" />
    /// instance to load the <see cref="XElement" /> from.</param>
    /// <param name="reportableDataSourceXml">The <see cref="XElement" /> instance
    /// to load the rest of the data from.</param>
    protected override void createXml(ReportableDataSource reportableDataSource, XElement reportableDataSourceXml)
    {
      // Load the base attributes.
      base.createXml(reportableDataSource, reportableDataSourceXml);

      // Load the report attributes.
      reportableDataSourceXml.SetValue("ReportLabel", reportableDataSource.ReportLabel);
      reportableDataSourceXml.SetValue("DataViewDefinition", reportableDataSource.DataViewDefinition);
      reportableDataSourceXml.SetValue("ReportTitle", reportableDataSource.ReportTitle);
      reportableDataSourceXml.SetValue("AppName", reportableDataSource.AppName);
      reportableDataSourceXml.SetValue("Keyword", reportableDataSource.Keyword);
      // 0L is the default for Partition, matching the read side.
      reportableDataSourceXml.SetValue("Partition", reportableDataSource.Partition, 0L);
      reportableDataSourceXml.SetValue("MainEntiyDef", reportableDataSource.MainEntiyDef);
      reportableDataSourceXml.SetValue("ListName", reportableDataSource.ListName);
      reportableDataSourceXml.SetValue("ListType", reportableDataSource.ListType.ToString());
      // Encoded here and decoded in createFromXml; a null schema is stored as an empty string.
      reportableDataSourceXml.SetValue("DataSourceSchema", StringHelper.XmlEncode(reportableDataSource.DataSourceSchema ?? string.Empty));

      if (reportableDataSource.DataSource != null)
      {
        var loader = new DataSourceLoader();
        reportableDataSourceXml.Add(loader.CreateXml(reportableDataSource.DataSource));
      }

      if (reportableDataSource.Criteria != null)
      {
        var loader = new DataSourceCriteriaLoader(Session);
        reportableDataSourceXml.Add(loader.CreateXml(reportableDataSource.Criteria));
      }

      // An empty column list writes no "Columns" element, so after a reload Columns is left unset
      // rather than empty.
      if (reportableDataSource.Columns != null && reportableDataSource.Columns.Count > 0)
      {
        var loader = new ReportableColumnLoader(Session);
        reportableDataSourceXml.Add(loader.CreateListXml(reportableDataSource.Columns));
      }
    }

    #endregion
  }
}
