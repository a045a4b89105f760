/*
 * Converts DataSource definitions between XML and objects in both directions. createFromXml reads
 * the scalar settings, using a fixed default for any that are absent. It then passes each optional
 * child section to its own loader. createXml writes the same settings and sections back under the
 * same names, so the sections it writes are found again on reading. Both overrides call the base
 * implementation first, so shared resource fields are handled before the DataSource-specific ones.
 * The constructor's session goes to the parameter and GetResult loaders, while one static
 * EntityDefDependencyLoader is shared by every instance.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.condition;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.data.loader;
using alnevan.galnelio.domain;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.query;
using alnevan.galnelio.hub.query.match;
using alnevan.galnelio.loader;
using alnevan.galnelio.parameter.loader;
using alnevan.galnelio.permission;
using alnevan.galnelio.permission.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.get.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace alnevan.galnelio.data.loader
{
    public class DataSourceLoader : AppResourceLoaderBase<DataSource>
    {
        /// <summary>
        /// Shared by every instance and by both directions. It is created once in the static
        /// constructor and built without a session, unlike the parameter and GetResult loaders,
        /// which receive Session.
        /// </summary>
        private static EntityDefDependencyLoader _entityDefDependencyLoader;

        /// <summary>
        /// Creates a loader with a null session. That null is passed on to every
        /// ParameterCollectionLoader and GetResultLoader this loader creates.
        /// </summary>
        public DataSourceLoader() : this(null)
        {
        }

        public DataSourceLoader(SessionInstance session) : base(DataSourceXml.DataSource, DataSourceXml.DataSources, session)
        {
            this.Session = session;
        }

        static DataSourceLoader()
        {
            _entityDefDependencyLoader = new EntityDefDependencyLoader();
        }

        /// <summary>
        /// Declared with new, so it hides the base method rather than overriding it: only calls
        /// made through a DataSourceLoader reference reach this version. For example, a parent
        /// carrying the value Customers under elementName yields a DataSource whose Ref is
        /// Customers. With neither a value nor a child element present, a new empty DataSource is
        /// returned instead of null.
        /// </summary>
        public new DataSource CreateFromParentXml(XElement parentXml, XName elementName)
        {
            // The reference form wins whenever GetString finds a non-empty value, so the inline
            // element is parsed in full only when that lookup gives null or empty.
            if (!string.IsNullOrEmpty(parentXml.GetString(elementName)))
            {
                return new DataSource()
                {
                    Ref = parentXml.GetString(elementName)
                };
            }
            else if (parentXml.Element(elementName) != null)
            {
                return CreateFromXml(parentXml.Element(elementName));
            }
            return new DataSource();
        }

        /// <summary>
        /// Fills dataSource from its XML. Scalar settings come first, each with a fixed default.
        /// Each child section is then parsed only when its element exists, so a missing section
        /// leaves whatever the new DataSource already holds.
        /// </summary>
        protected override void createFromXml(XElement dataSourceXml, DataSource dataSource)
        {
            // Runs first so the shared resource fields are set before the DataSource-specific ones
            // below.
            base.createFromXml(dataSourceXml, dataSource);

            dataSource.Ref = dataSourceXml.GetString(DataSourceXml.Ref);
            // Absent SelectMode, SaveMode, ChildPartitionMode and Access values fall back to Data,
            // IsDirty, Default and Read. createXml writes all four without passing a default.
            dataSource.SelectMode = dataSourceXml.GetEnum<DataSourceSelectMode>(DataSourceXml.SelectMode, DataSourceSelectMode.Data);
            dataSource.SaveMode = dataSourceXml.GetEnum<DataSourceSaveMode>(DataSourceXml.SaveMode, DataSourceSaveMode.IsDirty);
            // ChildPartitionMode and Access are parsed from the raw string through EnumHelper,
            // matching the EnumHelper.ToString calls used to write them.
            dataSource.ChildPartitionMode = EnumHelper<DataSourceChildPartitionMode>.Parse(dataSourceXml.GetString(DataSourceXml.ChildPartitionMode), DataSourceChildPartitionMode.Default);
            dataSource.Access = EnumHelper<DataSourceAccessType>.Parse(dataSourceXml.GetString(DataSourceXml.Access), DataSourceAccessType.Read);
            dataSource.Description = dataSourceXml.GetString(DataSourceXml.Description);
            dataSource.Version = dataSourceXml.GetString(DataSourceXml.Version);
            dataSource.Label = dataSourceXml.GetString(DataSourceXml.Label);
            // DomainScope and LoadDefaultsWithContext default to their Default members, the same
            // values createXml passes as defaults when writing them.
            dataSource.DomainScope = dataSourceXml.GetEnum<DomainType>(DataSourceXml.DomainScope, DomainType.Default);
            // The read default for PartitionScope is Context, and createXml omits the value when
            // it equals Context, so an absent value reads back as the Context that was saved.
            dataSource.PartitionScope = dataSourceXml.GetEnum<PartitionScope>(DataSourceXml.PartitionScope, PartitionScope.Context);
            dataSource.Source = dataSourceXml.GetString(DataSourceXml.Source);
            dataSource.SourceField = dataSourceXml.GetString(DataSourceXml.SourceField);
            dataSource.LoadDefaultsWithContext = dataSourceXml.GetEnum<BooleanType>(DataSourceXml.LoadDefaultsWithContext, BooleanType.Default);

            dataSource.LineageEntityDef = dataSourceXml.GetString(DataSourceXml.LineageEntityDef);
            // Deleted and ConvertToQuery default to false here, matching the false defaults passed
            // to SetValue in createXml.
            dataSource.Deleted = dataSourceXml.GetBool(DataSourceXml.Deleted, false);
            dataSource.ConvertToQuery = dataSourceXml.GetBool(DataSourceXml.ConvertToQuery, false);

            // One ScriptSettingsLoader serves both script sections, each read from its own named
            // child of the DataSource element.
            ScriptSettingsLoader settingsFormLoader = new ScriptSettingsLoader();
            dataSource.PlatformScript = settingsFormLoader.CreateFromParentXml(dataSourceXml, DataSourceXml.PlatformScript, true);
            dataSource.HostScript = settingsFormLoader.CreateFromParentXml(dataSourceXml, DataSourceXml.HostScript, true);

            // Permission is parsed only when its element is present. Otherwise it keeps the new
            // DataSource's value, and createXml likewise skips it when null.
            XElement permissionXml = dataSourceXml.Element(PermissionXml.Permission);
            if (permissionXml != null)
            {
                PermissionLoader permissionLoader = new PermissionLoader();
                dataSource.Permission = permissionLoader.CreateFromXml(permissionXml);
            }

            XElement queryXml = dataSourceXml.Element(DataSourceXml.Query);
            if (queryXml != null)
            {
                // Query and Matches have no dedicated loader: the whole element is wrapped in a
                // PropertyCollection with an empty prefix and handed to the Query or
                // MatchCollection constructor.
                dataSource.Query = new alnevan.galnelio.hub.query.Query(new alnevan.galnelio.property.PropertyCollection(queryXml, string.Empty));
            }

            // The element name is a literal both here and in createXml, and the two strings must
            // stay identical or saved matches are not found again.
            XElement matchXml = dataSourceXml.Element("DataSource.Matches");
            if (matchXml != null)
            {
                dataSource.Matches = new MatchCollection(new alnevan.galnelio.property.PropertyCollection(matchXml, string.Empty));
            }

            XElement parametersXml = dataSourceXml.Element(DataSourceXml.Parameters);
            if (parametersXml != null)
            {
                // Built per call with the loader's Session, which is null when the parameterless
                // constructor was used.
                ParameterCollectionLoader _paramDataLoader = new ParameterCollectionLoader(Session);

                dataSource.Parameters = _paramDataLoader.CreateFromXml(parametersXml);
            }

            if (dataSourceXml.Element(DataSourceXml.Select) != null)
            {
                SelectLoader selectLoader = new SelectLoader();
                dataSource.Select = selectLoader.CreateListFromXml(dataSourceXml.Element(DataSourceXml.Select));
            }

            if (dataSourceXml.Element(DataSourceXml.From) != null)
            {
                FromLoader fromLoader = new FromLoader();
                // Every child of the From element is read, and FromLoader takes each child's
                // element name as its source type.
                dataSource.From = fromLoader.CreateListFromXml(dataSourceXml.Element(DataSourceXml.From));
            }

            XElement inXml = dataSourceXml.Element(DataSourceXml.In);
            if (inXml != null)
            {
                // The four Match values are copied as plain strings. createXml writes them back
                // under the same four names inside an In element.
                In _in = new In()
                {
                    MatchFrom = inXml.GetString("Match.From"),
                    MatchTo = inXml.GetString("Match.To"),
                    MatchEntityDef = inXml.GetString("Match.EntityDef"),
                    MatchPartition = inXml.GetString("Match.Partition")
                };
                dataSource.In = _in;
            }

            if (dataSourceXml.Element(DataSourceXml.Where) != null)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                dataSource.Where = conditionalLoader.CreateListFromXml(dataSourceXml.Element(DataSourceXml.Where), true);
            }

            if (dataSourceXml.Element(DataSourceXml.Order) != null)
            {
                SortLoader sortLoader = new SortLoader();
                // Sort is read from the element named Order, and createXml also writes it under
                // Order, so the property name and the element name differ.
                dataSource.Sort = sortLoader.CreateListFromXml(dataSourceXml.Element(DataSourceXml.Order));
            }

            XElement getResultsXml = dataSourceXml.Element(DataSourceXml.GetResults);
            if (getResultsXml != null)
            {
                GetResultLoader getResultLoader = new GetResultLoader(Session);
                // Every child element becomes a GetResult, whatever its name, and is appended to
                // the existing GetResults collection, so that collection must already exist on a
                // new DataSource.
                foreach (XElement getXml in getResultsXml.Elements())
                {
                    dataSource.GetResults.Add(getResultLoader.CreateFromXml(getXml));
                }
            }

            XElement entityDefDependenciesXml = dataSourceXml.Element(DataSourceXml.EntityDefDependencies);
            if (entityDefDependenciesXml != null)
            {
                // Appended with AddRange through the shared static loader rather than assigned, so
                // EntityDefDependencies must already be non-null.
                dataSource.EntityDefDependencies.AddRange(_entityDefDependencyLoader.CreateListFromXml(entityDefDependenciesXml));
            }

            XElement notificationEntityDefsXml = dataSourceXml.Element(DataSourceXml.NotificationEntityDefs);
            if (notificationEntityDefsXml != null)
            {
                // Only children named EntityDef are read, each adding its Name value; other
                // children are skipped. For example, EntityDef children named A then B add A and B
                // in that order.
                foreach (XElement entityDefXml in notificationEntityDefsXml.Elements(DataSourceXml.EntityDef))
                {
                    dataSource.NotificationEntityDefs.Add(entityDefXml.GetString(DataSourceXml.Name));
                }
            }
        }

        /// <summary>
        /// Writes dataSource into dataSourceXml, the reverse of createFromXml. Scalar settings are
        /// written first, then each child section only when it has content. An empty list or null
        /// section produces no element, and on reading the property keeps the new DataSource's own
        /// value.
        /// </summary>
        protected override void createXml(DataSource dataSource, XElement dataSourceXml)
        {
            base.createXml(dataSource, dataSourceXml);

            dataSourceXml.SetValue(DataSourceXml.Ref, dataSource.Ref);
            // SelectMode is written with plain ToString, while the other three enums go through
            // EnumHelper.ToString. None of these four is given a default.
            dataSourceXml.SetValue(DataSourceXml.SelectMode, dataSource.SelectMode.ToString());
            dataSourceXml.SetValue(DataSourceXml.SaveMode, EnumHelper<DataSourceSaveMode>.ToString(dataSource.SaveMode));
            dataSourceXml.SetValue(DataSourceXml.ChildPartitionMode, EnumHelper<DataSourceChildPartitionMode>.ToString(dataSource.ChildPartitionMode));
            dataSourceXml.SetValue(DataSourceXml.Access, EnumHelper<DataSourceAccessType>.ToString(dataSource.Access));

            // Permission is written as a child element, which reading looks for under the name
            // PermissionXml.Permission.
            if (dataSource.Permission != null)
            {
                PermissionLoader permissionLoader = new PermissionLoader();
                // Added as a child element under PermissionLoader's chosen name.
                dataSourceXml.Add(permissionLoader.CreateXml(dataSource.Permission));
            }

            dataSourceXml.SetValue(DataSourceXml.Description, dataSource.Description);
            dataSourceXml.SetValue(DataSourceXml.Label, dataSource.Label);
            dataSourceXml.SetValue(DataSourceXml.Version, dataSource.Version);
            // The third argument is the same default that createFromXml uses for each of these
            // values, keeping read and write defaults matched. The plain string fields are given
            // no default.
            dataSourceXml.SetValue(DataSourceXml.DomainScope, dataSource.DomainScope, DomainType.Default);
            dataSourceXml.SetValue(DataSourceXml.PartitionScope, dataSource.PartitionScope, PartitionScope.Context);
            dataSourceXml.SetValue(DataSourceXml.Source, dataSource.Source);
            dataSourceXml.SetValue(DataSourceXml.SourceField, dataSource.SourceField);
            dataSourceXml.SetValue(DataSourceXml.LoadDefaultsWithContext, dataSource.LoadDefaultsWithContext, BooleanType.Default);
            dataSourceXml.SetValue(DataSourceXml.LineageEntityDef, dataSource.LineageEntityDef);
            dataSourceXml.SetValue(DataSourceXml.Deleted, dataSource.Deleted, false);
            dataSourceXml.SetValue(DataSourceXml.ConvertToQuery, dataSource.ConvertToQuery, false);

            //Create ScriptSetting xml
            ScriptSettingsLoader scriptSettingLoader = new ScriptSettingsLoader();
            scriptSettingLoader.CreateInParentXml(dataSourceXml, DataSourceXml.PlatformScript, dataSource.PlatformScript);
            scriptSettingLoader.CreateInParentXml(dataSourceXml, DataSourceXml.HostScript, dataSource.HostScript);

            if (dataSource.Query != null)
            {
                dataSourceXml.Add(dataSource.Query.Properties.CreateXml());
            }
            // Matches is dereferenced without a null check, so a DataSource passed here must have
            // a non-null Matches; an empty collection writes no element.
            if (dataSource.Matches.Any())
            {
                dataSourceXml.Add(dataSource.Matches.Properties.CreateXml("DataSource.Matches"));
            }
            if (dataSource.Parameters != null && dataSource.Parameters.Count > 0)
            {
                ParameterCollectionLoader paramDataLoader = new ParameterCollectionLoader(Session);
                // Written under DataSourceXml.Parameters, the name createFromXml looks for.
                dataSourceXml.Add(paramDataLoader.CreateXml(dataSource.Parameters, DataSourceXml.Parameters));
            }

            if (dataSource.Select != null && dataSource.Select.Count > 0)
            {
                SelectLoader selectLoader = new SelectLoader();
                dataSourceXml.Add(selectLoader.CreateXmlFromList(dataSource.Select, DataSourceXml.Select));
            }
            // The whole list is written only when its first entry's Type is not None. For example,
            // a two-entry list whose first entry is None writes nothing, even if the second entry
            // names a source.
            if (dataSource.From != null && dataSource.From.Count > 0 && dataSource.From[0].Type != FromSourceType.None)
            {
                FromLoader fromLoader = new FromLoader();
                dataSourceXml.Add(fromLoader.CreateXmlFromList(dataSource.From, DataSourceXml.From));
            }
            if (dataSource.In != null)
            {
                // Built by hand rather than by a loader, using the same four Match names that
                // createFromXml reads.
                XElement inXml = new XElement(DataSourceXml.In);
                inXml.SetValue("Match.From", dataSource.In.MatchFrom);
                inXml.SetValue("Match.To", dataSource.In.MatchTo);
                inXml.SetValue("Match.EntityDef", dataSource.In.MatchEntityDef);
                inXml.SetValue("Match.Partition", dataSource.In.MatchPartition);
                dataSourceXml.Add(inXml);
            }
            if (dataSource.Where != null && dataSource.Where.Count > 0)
            {
                ConditionalLoader conditionalLoader = new ConditionalLoader();
                dataSourceXml.Add(conditionalLoader.CreateXmlFromList(dataSource.Where, DataSourceXml.Where));
            }
            if (dataSource.Sort != null && dataSource.Sort.Count > 0)
            {
                SortLoader sortLoader = new SortLoader();
                dataSourceXml.Add(sortLoader.CreateXmlFromList(dataSource.Sort, DataSourceXml.Order));
            }
            if (dataSource.GetResults != null && dataSource.GetResults.Count > 0)
            {
                // Each GetResult becomes its own child of one GetResults element, in list order,
                // and the reader walks those children through Elements().
                XElement getResultsXml = new XElement(DataSourceXml.GetResults);
                GetResultLoader getResultLoader = new GetResultLoader(Session);
                foreach (GetResult result in dataSource.GetResults)
                {
                    getResultsXml.Add(getResultLoader.CreateXml(result));
                }
                dataSourceXml.Add(getResultsXml);
            }
            if (dataSource.EntityDefDependencies != null && dataSource.EntityDefDependencies.Count > 0)
            {
                // The shared loader writes the list under the EntityDefDependencies name that
                // createFromXml looks up.
                dataSourceXml.Add(_entityDefDependencyLoader.CreateListXml(dataSource.EntityDefDependencies, DataSourceXml.EntityDefDependencies));
            }
            if (dataSource.NotificationEntityDefs != null && dataSource.NotificationEntityDefs.Count > 0)
            {
                // Each name becomes an EntityDef element holding it under Name, which is the shape
                // createFromXml filters for.
                XElement notificationEntityDefsXml = new XElement(DataSourceXml.NotificationEntityDefs);
                foreach (string entityDefName in dataSource.NotificationEntityDefs)
                {
                    XElement defXml = new XElement(DataSourceXml.EntityDef);
                    defXml.SetValue(DataSourceXml.Name, entityDefName);
                    notificationEntityDefsXml.Add(defXml);
                }
                dataSourceXml.Add(notificationEntityDefsXml);
            }
        }
    }
}
